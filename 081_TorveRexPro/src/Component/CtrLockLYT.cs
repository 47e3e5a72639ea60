/*
 * A strip control that shows the current CA certificate and its VIP status, and decides whether an
 * item identified by a number may be used. The certificate serial in
 * AdvanceTBGlobalInfo.gUser.CertDogNum is the shared state: PicTop_Click sets or clears it,
 * DoLogin reads it to fetch VIP data through service_lyt and stores the remaining count in
 * gUser.LytRemainCount, and LoadUser switches labels based on it. CanUse reads that stored count,
 * asks the service, and may spend one VIP use, then calls DoLogin to refresh. Callers that change
 * the certificate run DoLogin before LoadUser.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Web;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Pro.ProForm;
using System.Threading;
using System.Collections.Generic;
using System.Configuration;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Pro.Component
{
    public class CtrLockLYT : DSkinUserControl
    {
        /// <summary>
        /// One service instance per control. It answers the VIP info lookups, the already-enabled
        /// checks and the count reductions.
        /// </summary>
        private Bizlogic.Service.Service_LoginLyt service_lyt;
        /// <summary>
        /// Must be set by the host before the certificate picture or label is clicked, because
        /// PicTop_Click passes it to the dialog and reads its CA proxy and context.
        /// </summary>
        public TBContext TBContext;
        private IContainer components;
        private DSkinPanel panPic0;
        private DSkinPictureBox picVip0;
        private DSkinPanel panTop;
        private DSkinPanel panInfo;
        private DSkinPanel panPic1;
        private DSkinPictureBox picVip1;
        private DSkinPictureBox picTop;
        private ContentLabel lblReadCA;
        private ContentLabel lblSNInfo;
        private ContentLabel lblUserInfo;
        private DSkinPanel panVip;
        private ContentLabel lblVipExpireDate;
        private ContentLabel lblVipRemainCount;
        private ContentLabel lblToHistory;
        private DSkinToolTip tooltipInfo;
        private ContentLabel lblToHistory0;

        public CtrLockLYT()
        {
            this.InitializeComponent();
            this.service_lyt = new Bizlogic.Service.Service_LoginLyt();
        }

        /// <summary>
        /// Only label visibility is set on load. The VIP panel stays hidden until DoLogin has run.
        /// </summary>
        private void CtrLockLYT_Load(object sender, EventArgs e)
        {
            this.LoadUser();
        }

        /// <summary>
        /// Sets only label visibility when a certificate is present. In that case it leaves the
        /// panels as DoLogin last set them.
        /// </summary>
        public void LoadUser()
        {
            if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDogNum))
            {
                this.panPic0.Visible = true;
                this.panPic1.Visible = false;
                this.panVip.Visible = false;
                this.lblReadCA.Visible = true;
                this.lblSNInfo.Visible = false;
                this.lblUserInfo.Visible = false;
                this.lblToHistory0.Visible = false;
            }
            else 
            {
                this.lblReadCA.Visible = false;
                this.lblSNInfo.Visible = true;
                this.lblUserInfo.Visible = true;
                this.lblToHistory0.Visible = true;
            }
        }

        /// <summary>
        /// Any message from the service stops the method before labels, panels or the global count
        /// change.
        /// </summary>
        public void DoLogin()
        {
            string certSN = AdvanceTBGlobalInfo.gUser.CertDogNum;
            if (string.IsNullOrEmpty(certSN))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请选择CA数字证书，登录后使用该功能。");
                return;
            }
            string message = "";
            Bizlogic.Service.Service_LoginLyt.CertVipInfo certViptInfo = service_lyt.GetVIPInfo(certSN, ref message);
            if (message != "")
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation(message);
                return;
            }
            // With smc "A" and yhDwMc "B" the label reads "B-A". When the two are equal it reads
            // just "B".
            this.lblUserInfo.Text = certViptInfo.cert.smc != certViptInfo.cert.yhDwMc ? certViptInfo.cert.yhDwMc + "-" + certViptInfo.cert.smc :
                certViptInfo.cert.yhDwMc;
            this.lblSNInfo.Text = certSN;
            int remainingCount = certViptInfo.remainingCount;
            // A count of -1 from the service means unlimited uses.
            if (remainingCount == -1)
                this.lblVipRemainCount.Text = "无限制";
            else
                this.lblVipRemainCount.Text = "剩余：" + remainingCount.ToString();
            this.lblVipExpireDate.Text = "到期：" + Convert.ToDateTime(certViptInfo.expiredDate).ToString("yyyy-MM-dd");
            // CanUse decides from this stored copy, so it is only as fresh as the last DoLogin.
            AdvanceTBGlobalInfo.gUser.LytRemainCount = remainingCount;
            this.tooltipInfo.SetToolTip(this.lblUserInfo, this.lblUserInfo.Text);
            // -1 is non-zero, so an unlimited certificate also shows the VIP panel. Zero brings
            // back the buy picture.
            if (remainingCount != 0)
            {
                this.panPic0.Visible = false;
                this.panPic1.Visible = false;
                this.panVip.Visible = true;
            }
            else
            {
                this.panPic0.Visible = true;
                this.panPic1.Visible = false;
                this.panVip.Visible = false;
            }
        }

        private void PicVip0_Click(object sender, EventArgs e)
        {
            this.ShowBuy();
        }

        public void ShowBuy()
        {
            string certSN = AdvanceTBGlobalInfo.gUser.CertDogNum;
            if (string.IsNullOrEmpty(certSN))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请选择CA数字证书，登录后使用该功能。");
                return;
            }
            string domainName = BasicDB.Instance.LYT_DomainName + "/order/buy.html?certSN=";
            // The serial is encoded with the system default encoding, then Base64, then
            // URL-encoded, because Base64 output can contain '+', '/' and '='.
            string contentStr = HttpUtility.UrlEncode(Convert.ToBase64String(Encoding.Default.GetBytes(certSN)));
            ComFunction.CallWebBrowserRun(domainName + contentStr, true);
            // The page opens and the thread waits two seconds before the question. The VIP data is
            // reloaded only if the user answers yes.
            Thread.Sleep(2000);
            if (MsgBox.ShowQuestionYesNo("请确认您已经在浏览器完成提交操作？"))
            {
                this.DoLogin();
                this.LoadUser();
            }
        }

        private void PicTop_Click(object sender, EventArgs e)
        {
            // Looks up a subclass of CAMode by a name built from SoftWareArea. If none is
            // registered, the base dialog is used.
            Type extType = TBContext.Instance.GetExtType("{EXT_TYPE_PREFIX}" + BasicDB.Instance.SoftWareArea + "CAMode");
            CAMode caMode;
            if (extType == null)
                caMode = new CAMode();
            else
                caMode = Activator.CreateInstance(extType) as CAMode;
            caMode.TBContext = this.TBContext;
            if (caMode.ShowDialog() == DialogResult.OK)
            {
                CaCerInfo certInfo = this.TBContext.ZtbCaExternalProxy.GetCertInfo("data", (Dictionary<string, string>)null);
                AdvanceTBGlobalInfo.gUser.CertDanweiName = certInfo.CertUnitName;
                AdvanceTBGlobalInfo.gUser.CertDogNum = certInfo.CertSN;
            }
            else if (!string.IsNullOrEmpty(this.TBContext.CAContext.CertUnitName))
            {
                CaCerInfo certInfo = this.TBContext.ZtbCaExternalProxy.GetCertInfo("data", (Dictionary<string, string>)null);
                AdvanceTBGlobalInfo.gUser.CertDanweiName = certInfo.CertUnitName;
                AdvanceTBGlobalInfo.gUser.CertDogNum = certInfo.CertSN;
            }
            else
            {
                // Clearing both values makes DoLogin show its prompt and LoadUser show the read-CA
                // label.
                AdvanceTBGlobalInfo.gUser.CertDanweiName = (string)null;
                AdvanceTBGlobalInfo.gUser.CertDogNum = (string)null;
            }
            this.DoLogin();
            this.LoadUser();
        }

        /// <summary>
        /// Returns true if the item is not charged, is already enabled for this certificate, or a
        /// VIP use is spent on it now. An empty number, a refusal or a failed reduction returns
        /// false.
        /// </summary>
        public bool CanUse(string BiaoDuanNo, string BiaoDuanName)
        {
            string message = "";
            string certSN = AdvanceTBGlobalInfo.gUser.CertDogNum;
            if (!string.IsNullOrEmpty(BiaoDuanNo))
            {
                if (!this.CheckVipByBiaoDuanNo(BiaoDuanNo))
                    return true;
                if (service_lyt.VIP_EnableUse(certSN, BiaoDuanNo, ref message))
                    return true;
                // Non-zero includes -1, so an unlimited certificate goes straight to the
                // confirmation and reduction.
                if (AdvanceTBGlobalInfo.gUser.LytRemainCount != 0)
                {
                    if (!MsgBox.ShowQuestionOKCancel("您将使用VIP标段次数标记该标段免费可用，是否确认？"))
                        return false;
                    if (service_lyt.VIP_Reduce(certSN, BiaoDuanName, BiaoDuanNo, ref message))
                    {
                        // Refreshes the labels and the stored count after a successful reduction.
                        this.DoLogin();
                        return true;
                    }
                    MsgBox.ShowInformation(message);
                    return false;
                }
                else
                {
                    // With no uses left, the purchase confirmation is shown. The count is
                    // reloaded, and the method gives up if it is still zero.
                    ProForm.VipConfirmLyt vipConfirmLyt = new ProForm.VipConfirmLyt();
                    if (vipConfirmLyt.ShowDialog() != DialogResult.OK)
                        return false;
                    this.DoLogin();
                    if (AdvanceTBGlobalInfo.gUser.LytRemainCount == 0)
                        return false;
                    if (service_lyt.VIP_Reduce(certSN, BiaoDuanName, BiaoDuanNo, ref message))
                    {
                        this.DoLogin();
                        return true;
                    }
                    MsgBox.ShowInformation(message);
                    return false;
                }
            }
            return false;
        }

        private void ToHistory(object sender, EventArgs e)
        {
            string certSN = AdvanceTBGlobalInfo.gUser.CertDogNum;
            if (string.IsNullOrEmpty(certSN))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请选择CA数字证书，登录后使用该功能。");
                return;
            }
            string domainName = BasicDB.Instance.LYT_DomainName + "/usehistory/use-history-pro.html?certSN=";
            string contentStr = HttpUtility.UrlEncode(Convert.ToBase64String(Encoding.Default.GetBytes(certSN)));
            ComFunction.CallWebBrowserRun(domainName + contentStr, true);
        }

        /// <summary>
        /// True means the item needs VIP handling and false means it is free. A missing testContent
        /// setting makes every item need VIP handling.
        /// </summary>
        public bool CheckVipByBiaoDuanNo(string biaoDuanNo)
        {
            if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["testContent"]))
                return true;
            string testContent = new CryptData().DeCode(ConfigurationManager.AppSettings["testContent"], "testContent");
            // The multi-entry branch is taken only when the decoded text contains a comma.
            // Otherwise the whole text is parsed as one prefix:flag pair.
            if (testContent.Contains(",")) //单位编号前缀:是否收费开关,多个以;区分
            {
                string[] whName = testContent.Split(new char[1] { ';' });
                foreach (string s in whName)
                {
                    string[] tnMy = s.Split(new char[1] { ':' });
                    // The first entry whose prefix matches decides the result, and later entries
                    // are not checked.
                    if (biaoDuanNo.StartsWith(tnMy[0]))
                    {
                        if (tnMy[1] != "0")
                            return false;
                        else
                            return true;
                    }
                }
            }
            else
            {
                // Example: with "CD:1", the number "CD123" matches prefix "CD" and gets flag "1",
                // so the method returns false and CanUse allows the item without spending.
                string[] tnMy = testContent.Split(new char[1] { ':' });
                if (biaoDuanNo.StartsWith(tnMy[0]))
                {
                    if (tnMy[1] != "0")
                        return false;
                    else
                        return true;
                }
            }
            // A number that matches no prefix is treated as needing VIP handling.
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The right-docked panels are laid out in the reverse of the order they are added. The
        /// width is 847 minus 10 of right padding, which leaves 837. panVip (186) sits at x 651,
        /// panPic1 (88) at 563 and panPic0 (142) at 421, and panTop and panInfo share the remaining
        /// 421. picVip1 reuses the buy handler, and lblReadCA reuses the certificate handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = (IContainer)new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CtrLockLYT));
            this.panPic0 = new DSkinPanel();
            this.picVip0 = new DSkinPictureBox();
            this.lblToHistory0 = new ContentLabel();
            this.panTop = new DSkinPanel();
            this.picTop = new DSkinPictureBox();
            this.panInfo = new DSkinPanel();
            this.lblSNInfo = new ContentLabel();
            this.lblUserInfo = new ContentLabel();
            this.lblReadCA = new ContentLabel();
            this.panPic1 = new DSkinPanel();
            this.picVip1 = new DSkinPictureBox();
            this.panVip = new DSkinPanel();
            this.lblVipExpireDate = new ContentLabel();
            this.lblToHistory = new ContentLabel();
            this.lblVipRemainCount = new ContentLabel();
            this.tooltipInfo = new DSkinToolTip(this.components);
            this.panPic0.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panInfo.SuspendLayout();
            this.panPic1.SuspendLayout();
            this.panVip.SuspendLayout();
            this.SuspendLayout();
            this.panPic0.BackColor = Color.Transparent;
            this.panPic0.Controls.Add((Control)this.picVip0);
            this.panPic0.Controls.Add((Control)this.lblToHistory0);
            this.panPic0.Dock = DockStyle.Right;
            this.panPic0.Location = new Point(421, 0);
            this.panPic0.Name = "panPic0";
            this.panPic0.Padding = new Padding(5);
            this.panPic0.RightBottom = (Image)componentResourceManager.GetObject("panPic0.RightBottom");
            this.panPic0.Size = new Size(142, 90);
            this.panPic0.TabIndex = 0;
            this.panPic0.Text = " ";
            this.picVip0.Cursor = Cursors.Hand;
            this.picVip0.Dock = DockStyle.Fill;
            this.picVip0.Image = (Image)Resources.Lyt_Vip0;
            this.picVip0.Images = new Image[1] { (Image)Resources.Lyt_Vip0 };
            this.picVip0.Location = new Point(5, 5);
            this.picVip0.Name = "picVip0";
            this.picVip0.Size = new Size(132, 47);
            this.picVip0.SizeMode = PictureBoxSizeMode.Zoom;
            this.picVip0.TabIndex = 0;
            this.picVip0.Text = "";
            this.picVip0.Click += new EventHandler(this.PicVip0_Click);
            this.lblToHistory0.AutoEllipsis = true;
            this.lblToHistory0.AutoSize = false;
            this.lblToHistory0.Cursor = Cursors.Hand;
            this.lblToHistory0.Dock = DockStyle.Bottom;
            this.lblToHistory0.Font = new Font("微软雅黑", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblToHistory0.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblToHistory0.Location = new Point(5, 52);
            this.lblToHistory0.Margin = new Padding(0);
            this.lblToHistory0.Name = "lblToHistory0";
            this.lblToHistory0.Size = new Size(132, 33);
            this.lblToHistory0.TabIndex = 5;
            this.lblToHistory0.Text = "点击查询>";
            this.lblToHistory0.TextAlign = ContentAlignment.TopCenter;
            this.lblToHistory0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblToHistory0.Visible = false;
            this.lblToHistory0.Click += new EventHandler(this.ToHistory);
            this.panTop.BackColor = Color.Transparent;
            this.panTop.Controls.Add((Control)this.picTop);
            this.panTop.Dock = DockStyle.Top;
            this.panTop.Location = new Point(0, 0);
            this.panTop.Name = "panInfo0";
            this.panTop.Padding = new Padding(0, 5, 0, 5);
            this.panTop.RightBottom = (Image)componentResourceManager.GetObject("panInfo0.RightBottom");
            this.panTop.Size = new Size(421, 52);
            this.panTop.TabIndex = 1;
            this.panTop.Text = " ";
            this.picTop.BackgroundImage = (Image)Resources.Lyt_User;
            this.picTop.BackgroundImageLayout = ImageLayout.Center;
            this.picTop.Cursor = Cursors.Hand;
            this.picTop.Dock = DockStyle.Right;
            this.picTop.Image = (Image)null;
            this.picTop.Images = (Image[])null;
            this.picTop.Location = new Point(354, 5);
            this.picTop.Name = "picTop";
            this.picTop.Size = new Size(67, 42);
            this.picTop.TabIndex = 0;
            this.picTop.Click += new EventHandler(this.PicTop_Click);
            this.panInfo.BackColor = Color.Transparent;
            this.panInfo.Controls.Add((Control)this.lblSNInfo);
            this.panInfo.Controls.Add((Control)this.lblUserInfo);
            this.panInfo.Controls.Add((Control)this.lblReadCA);
            this.panInfo.Dock = DockStyle.Fill;
            this.panInfo.Location = new Point(0, 52);
            this.panInfo.Name = "panInfo1";
            this.panInfo.RightBottom = (Image)componentResourceManager.GetObject("panInfo1.RightBottom");
            this.panInfo.Size = new Size(421, 38);
            this.panInfo.TabIndex = 2;
            this.panInfo.Text = " ";
            this.lblSNInfo.AutoEllipsis = true;
            this.lblSNInfo.AutoSize = false;
            this.lblSNInfo.Dock = DockStyle.Fill;
            this.lblSNInfo.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblSNInfo.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblSNInfo.Location = new Point(0, 19);
            this.lblSNInfo.Margin = new Padding(0);
            this.lblSNInfo.Name = "lblSNInfo";
            this.lblSNInfo.Size = new Size(354, 19);
            this.lblSNInfo.TabIndex = 1;
            this.lblSNInfo.TextAlign = ContentAlignment.MiddleRight;
            this.lblSNInfo.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblUserInfo.AutoEllipsis = true;
            this.lblUserInfo.AutoSize = false;
            this.lblUserInfo.Dock = DockStyle.Top;
            this.lblUserInfo.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblUserInfo.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblUserInfo.Location = new Point(0, 0);
            this.lblUserInfo.Margin = new Padding(0);
            this.lblUserInfo.Name = "lblUserInfo";
            this.lblUserInfo.Size = new Size(354, 19);
            this.lblUserInfo.TabIndex = 1;
            this.lblUserInfo.TextAlign = ContentAlignment.MiddleRight;
            this.lblUserInfo.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblReadCA.AutoEllipsis = true;
            this.lblReadCA.AutoSize = false;
            this.lblReadCA.Cursor = Cursors.Hand;
            this.lblReadCA.Dock = DockStyle.Right;
            this.lblReadCA.Font = new Font("微软雅黑", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblReadCA.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblReadCA.Location = new Point(354, 0);
            this.lblReadCA.Margin = new Padding(0);
            this.lblReadCA.Name = "lblReadCA";
            this.lblReadCA.Size = new Size(67, 38);
            this.lblReadCA.TabIndex = 0;
            this.lblReadCA.Text = "读取CA>";
            this.lblReadCA.TextAlign = ContentAlignment.TopCenter;
            this.lblReadCA.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblReadCA.Click += new EventHandler(this.PicTop_Click);
            this.panPic1.BackColor = Color.Transparent;
            this.panPic1.Controls.Add((Control)this.picVip1);
            this.panPic1.Dock = DockStyle.Right;
            this.panPic1.Location = new Point(563, 0);
            this.panPic1.Name = "panPic1";
            this.panPic1.Padding = new Padding(5, 20, 0, 20);
            this.panPic1.RightBottom = (Image)componentResourceManager.GetObject("panPic1.RightBottom");
            this.panPic1.Size = new Size(88, 90);
            this.panPic1.TabIndex = 1;
            this.panPic1.Text = " ";
            this.picVip1.Dock = DockStyle.Fill;
            this.picVip1.Image = (Image)Resources.Lyt_Vip1;
            this.picVip1.Images = new Image[1] { (Image)Resources.Lyt_Vip1 };
            this.picVip1.Location = new Point(5, 20);
            this.picVip1.Name = "picVip1";
            this.picVip1.Size = new Size(83, 50);
            this.picVip1.SizeMode = PictureBoxSizeMode.Zoom;
            this.picVip1.TabIndex = 1;
            this.picVip1.Text = "";
            this.picVip1.Click += new EventHandler(this.PicVip0_Click);
            this.panVip.BackColor = Color.Transparent;
            this.panVip.Controls.Add((Control)this.lblVipExpireDate);
            this.panVip.Controls.Add((Control)this.lblToHistory);
            this.panVip.Controls.Add((Control)this.lblVipRemainCount);
            this.panVip.Dock = DockStyle.Right;
            this.panVip.Location = new Point(651, 0);
            this.panVip.Name = "panVip";
            this.panVip.RightBottom = (Image)componentResourceManager.GetObject("panVip.RightBottom");
            this.panVip.Size = new Size(186, 90);
            this.panVip.TabIndex = 2;
            this.panVip.Text = " ";
            this.lblVipExpireDate.AutoEllipsis = true;
            this.lblVipExpireDate.AutoSize = false;
            this.lblVipExpireDate.Dock = DockStyle.Fill;
            this.lblVipExpireDate.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblVipExpireDate.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblVipExpireDate.Location = new Point(0, 35);
            this.lblVipExpireDate.Margin = new Padding(0);
            this.lblVipExpireDate.Name = "lblVipExpireDate";
            this.lblVipExpireDate.Size = new Size(186, 27);
            this.lblVipExpireDate.TabIndex = 3;
            this.lblVipExpireDate.Text = "VIP 到期：无";
            this.lblVipExpireDate.TextAlign = ContentAlignment.MiddleCenter;
            this.lblVipExpireDate.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblToHistory.AutoEllipsis = true;
            this.lblToHistory.AutoSize = false;
            this.lblToHistory.Cursor = Cursors.Hand;
            this.lblToHistory.Dock = DockStyle.Bottom;
            this.lblToHistory.Font = new Font("微软雅黑", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblToHistory.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblToHistory.Location = new Point(0, 62);
            this.lblToHistory.Margin = new Padding(0);
            this.lblToHistory.Name = "lblToHistory";
            this.lblToHistory.Size = new Size(186, 28);
            this.lblToHistory.TabIndex = 4;
            this.lblToHistory.Text = "点击查询>";
            this.lblToHistory.TextAlign = ContentAlignment.MiddleCenter;
            this.lblToHistory.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblToHistory.Click += new EventHandler(this.ToHistory);
            this.lblVipRemainCount.AutoEllipsis = true;
            this.lblVipRemainCount.AutoSize = false;
            this.lblVipRemainCount.Dock = DockStyle.Top;
            this.lblVipRemainCount.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblVipRemainCount.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblVipRemainCount.Location = new Point(0, 0);
            this.lblVipRemainCount.Margin = new Padding(0);
            this.lblVipRemainCount.Name = "lblVipRemainCount";
            this.lblVipRemainCount.Size = new Size(186, 35);
            this.lblVipRemainCount.TabIndex = 2;
            this.lblVipRemainCount.Text = "剩余：";
            this.lblVipRemainCount.TextAlign = ContentAlignment.BottomCenter;
            this.lblVipRemainCount.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.tooltipInfo.AutoPopDelay = 5000;
            this.tooltipInfo.InitialDelay = 500;
            this.tooltipInfo.OwnerDraw = true;
            this.tooltipInfo.ReshowDelay = 800;
            this.tooltipInfo.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add((Control)this.panInfo);
            this.Controls.Add((Control)this.panTop);
            this.Controls.Add((Control)this.panPic0);
            this.Controls.Add((Control)this.panPic1);
            this.Controls.Add((Control)this.panVip);
            this.Name = "CtrLockInfo";
            this.Padding = new Padding(0, 0, 10, 0);
            this.Size = new Size(847, 90);
            this.Load += new EventHandler(this.CtrLockLYT_Load);
            this.panPic0.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panInfo.ResumeLayout(false);
            this.panPic1.ResumeLayout(false);
            this.panVip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
