/*
 * Binds a company name to the logged-in user's account, either typed in or read from a CA
 * certificate. On load the box is prefilled from the user's stored company name, and the read-CA
 * button can fill it from the certificate's unit name. OK validates the text, asks for
 * confirmation, saves it through Service_LoginPro and closes with OK. The check label only
 * reflects whether the box holds text, and it is refreshed on load and after a CA read, not while
 * typing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm
{
    public class frmBindCompany : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private TalreNex.Controls.ContentLabel lblTip;
        private DSkin.DirectUI.DuiPictureBox duiPictureBox1;
        private TalreNex.Controls.WhiteBlueButton btnCancel;
        private TalreNex.Controls.BlueButton btnOK;
        protected TalreNex.Controls.NormalTextBox txtCompany;
        protected TalreNex.Controls.ContentLabel lblCheck;
        private TalreNex.Controls.BlueButton btnReadCA;
        /// <summary>
        /// Holds the mode that was in effect when the last CA read found no unit name, while the
        /// mode sits at 否. It is null when no failed read is pending.
        /// </summary>
        private BasicDB.CAModeSelected? caModeBeforeReset;

        public frmBindCompany()
        {
            InitializeComponent();
        }

        protected virtual void FrmBindCompany_Load(object sender, EventArgs e)
        {
            if (BasicDB.Instance.IsNoShowBindComReadCA)
            {
                btnReadCA.Visible = false;
            }

            // Prefills only an empty box, so text put there before loading wins over the stored
            // name.
            if (string.IsNullOrEmpty(this.txtCompany.Text))
            {
                this.txtCompany.Text = AdvanceTBGlobalInfo.gUser.BQCompanyName;
            }

            if (string.IsNullOrEmpty(this.txtCompany.Text))
            {
                this.lblCheck.Text = "请输入";
            }
            else
            {
                this.lblCheck.Text = "已通过";
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Checks run in order: login, empty, over 200 characters, disallowed characters, then the
        /// user's confirmation. Any failure shows a message and returns without setting
        /// DialogResult, so the dialog stays open for another try.
        /// </summary>
        protected virtual void BtnOK_Click(object sender, EventArgs e)
        {
            TBTool_User user = AdvanceTBGlobalInfo.gUser;
            if (!user.IsLogin || string.IsNullOrEmpty(user.UserGuid))
            {
                MsgBox.ShowInformation("请先登录！");
                return;
            }
            if (string.IsNullOrEmpty(txtCompany.Text))
            {
                MsgBox.ShowInformation("请输入单位名称！");
                return;
            }
            if (txtCompany.Text.Length > 200)
            {
                MsgBox.ShowInformation("单位名称超过200字符！");
                return;
            }
            if (ComFunction.IsExitOtherChar2(txtCompany.Text))
            {
                MsgBox.ShowInformation("单位名称不能包含除数字、字母、汉字、下划线的其他字符！");
                return;
            }
            if (!MsgBox.ShowQuestionOKCancel("当前登录单位为：" + txtCompany.Text + "，请确认是否为实际单位？单位信息将与您的手机号和CA绑定。", "系统提示", "确定", 0, 0, true))
            {
                return;
            }
            // Sends the user's guid with the trimmed name, and only a true result from
            // UpdateUserEnterpriseName counts as saved.
            Service_LoginPro proService = new Service_LoginPro(new Dictionary<string, object>() { { "userGuid", user.UserGuid }, { "txtCompanyName", txtCompany.Text.Trim() } });

            if (proService.UpdateUserEnterpriseName())
            {
                string extraCostMsg = "";
                // Reloads the user's details by guid, phone and certificate number before the
                // dialog closes with OK.
                ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.Phone, AdvanceTBGlobalInfo.gUser.CertDogNum, ref extraCostMsg);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                MsgBox.ShowInformation("更新单位信息失败！");
            }
        }

        /// <summary>
        /// Example: with mode 挂服务器, a read that finds no unit name stores 挂服务器 and sets the mode to
        /// 否. The next click sees 否 with a stored value, restores 挂服务器 and reads again. With 否 and
        /// nothing stored, no read happens at all.
        /// </summary>
        protected virtual void btnReadCA_Click(object sender, EventArgs e)
        {
            if (caModeBeforeReset.HasValue && base.TBContext.IsSelectedEntity == BasicDB.CAModeSelected.否)
            {
                base.TBContext.IsSelectedEntity = caModeBeforeReset.Value;
            }
            // Cleared on every click, so a stored mode is restored at most once.
            caModeBeforeReset = null;
            if (base.TBContext.IsSelectedEntity != BasicDB.CAModeSelected.否)
            {
                // The result arrives through CAContext.CertUnitName, which the lines below read.
                base.TBContext.ZtbCaExternalProxy.GetCertInfo("", null);
                if (string.IsNullOrEmpty(base.TBContext.CAContext.CertUnitName))
                {
                    if (base.TBContext.IsSelectedEntity == BasicDB.CAModeSelected.挂服务器)
                    {
                        MsgBox.ShowInformation("请确认服务器是否正常连接或者挂载，如果服务器正常，则您的CA未签发");
                    }
                    else
                    {
                        MsgBox.ShowInformation("请确认加密锁是否已正常连接，测试加密锁口令：测试环境：11111111 正式环境：88888888");
                    }
                    // After a failed read the mode resets to 否; the earlier mode is kept so the next click reads again.
                    caModeBeforeReset = base.TBContext.IsSelectedEntity;
                    base.TBContext.IsSelectedEntity = BasicDB.CAModeSelected.否;
                    return;
                }
            }
            // Reached after a successful read or when the mode is 否. In the second case the box
            // takes whatever CertUnitName already holds, which may be empty and then shows 请输入.
            this.txtCompany.Text = base.TBContext.CAContext.CertUnitName;
            if (string.IsNullOrEmpty(this.txtCompany.Text))
            {
                this.lblCheck.Text = "请输入";
            }
            else
            {
                this.lblCheck.Text = "已通过";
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBindCompany));
            this.lblTip = new TalreNex.Controls.ContentLabel();
            this.duiPictureBox1 = new DSkin.DirectUI.DuiPictureBox();
            this.lblCheck = new TalreNex.Controls.ContentLabel();
            this.txtCompany = new TalreNex.Controls.NormalTextBox();
            this.btnOK = new TalreNex.Controls.BlueButton();
            this.btnCancel = new TalreNex.Controls.WhiteBlueButton();
            this.btnReadCA = new TalreNex.Controls.BlueButton();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            this.panTop.Size = new Size(607, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.btnReadCA);
            this.mainPanel.Controls.Add(this.btnCancel);
            this.mainPanel.Controls.Add(this.btnOK);
            this.mainPanel.Controls.Add(this.txtCompany);
            this.mainPanel.Controls.Add(this.lblCheck);
            this.mainPanel.Controls.Add(this.lblTip);
            this.mainPanel.Size = new Size(607, 229);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // lblTip
            // 
            this.lblTip.AutoEllipsis = true;
            this.lblTip.AutoSize = false;
            this.lblTip.BackColor = Color.FromArgb(255, 245, 236);
            this.lblTip.Dock = DockStyle.Top;
            this.lblTip.DUIControls.Add(this.duiPictureBox1);
            this.lblTip.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTip.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblTip.Location = new Point(0, 0);
            this.lblTip.Margin = new Padding(0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new Size(607, 47);
            this.lblTip.TabIndex = 0;
            this.lblTip.Text = "请填写实际单位名称，单位信息将与您的手机号和CA绑定";
            this.lblTip.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTip.TextInnerPadding = new Padding(40, 0, 0, 0);
            this.lblTip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // duiPictureBox1
            // 
            this.duiPictureBox1.AutoSize = false;
            this.duiPictureBox1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.duiPictureBox1.Image = TorveRex.Pro.Properties.Resources.sign_warning;
            this.duiPictureBox1.Images = new Image[] { TorveRex.Pro.Properties.Resources.sign_warning };
            this.duiPictureBox1.Location = new Point(21, 15);
            this.duiPictureBox1.Name = "duiPictureBox1";
            this.duiPictureBox1.Size = new Size(20, 20);
            this.duiPictureBox1.SizeMode = PictureBoxSizeMode.Normal;
            // 
            // lblCheck
            // 
            this.lblCheck.AutoEllipsis = true;
            this.lblCheck.AutoSize = false;
            this.lblCheck.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblCheck.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblCheck.Location = new Point(36, 71);
            this.lblCheck.Margin = new Padding(0);
            this.lblCheck.Name = "lblCheck";
            this.lblCheck.Size = new Size(106, 21);
            this.lblCheck.TabIndex = 1;
            this.lblCheck.Text = "已通过";
            this.lblCheck.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCheck.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // txtCompany
            // 
            this.txtCompany.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCompany.BackColor = Color.White;
            this.txtCompany.BitmapCache = false;
            this.txtCompany.Location = new Point(38, 110);
            this.txtCompany.Margin = new Padding(0);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.PasswordChar = '\0';
            this.txtCompany.RightBottom = (Image)resources.GetObject("txtCompany.RightBottom");
            this.txtCompany.Size = new Size(441, 32);
            this.txtCompany.TabIndex = 2;
            this.txtCompany.ToolTip = "";
            this.txtCompany.WateText = "请输入单位名称";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom;
            this.btnOK.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnOK.ButtonBorderWidth = 1;
            this.btnOK.Cursor = Cursors.Hand;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnOK.DuiBackgroundRender.Radius = 4;
            this.btnOK.DuiBackgroundRender.RenderBorders = true;
            this.btnOK.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnOK.ForeColor = Color.White;
            this.btnOK.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnOK.HoverImage = null;
            this.btnOK.Location = new Point(235, 171);
            this.btnOK.Margin = new Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = null;
            this.btnOK.PressColor = Color.FromArgb(72, 128, 255);
            this.btnOK.PressedImage = null;
            this.btnOK.Radius = 4;
            this.btnOK.ShowButtonBorder = true;
            this.btnOK.Size = new Size(60, 32);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOK.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnOK.TextPadding = 0;
            this.btnOK.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom;
            this.btnCancel.ButtonBorderWidth = 1;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnCancel.DuiBackgroundRender.Radius = 4;
            this.btnCancel.DuiBackgroundRender.RenderBorders = true;
            this.btnCancel.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnCancel.HoverColor = Color.FromArgb(245, 248, 255);
            this.btnCancel.HoverImage = null;
            this.btnCancel.Location = new Point(313, 171);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.PressColor = Color.FromArgb(245, 248, 255);
            this.btnCancel.PressedImage = null;
            this.btnCancel.Radius = 4;
            this.btnCancel.ShowButtonBorder = true;
            this.btnCancel.Size = new Size(60, 32);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnCancel.TextPadding = 0;
            this.btnCancel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // btnReadCA
            // 
            this.btnReadCA.Anchor = AnchorStyles.Bottom;
            this.btnReadCA.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnReadCA.ButtonBorderWidth = 1;
            this.btnReadCA.Cursor = Cursors.Hand;
            this.btnReadCA.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReadCA.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnReadCA.DuiBackgroundRender.Radius = 4;
            this.btnReadCA.DuiBackgroundRender.RenderBorders = true;
            this.btnReadCA.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnReadCA.ForeColor = Color.White;
            this.btnReadCA.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnReadCA.HoverImage = null;
            this.btnReadCA.Location = new Point(491, 110);
            this.btnReadCA.Margin = new Padding(0);
            this.btnReadCA.Name = "btnReadCA";
            this.btnReadCA.NormalImage = null;
            this.btnReadCA.PressColor = Color.FromArgb(72, 128, 255);
            this.btnReadCA.PressedImage = null;
            this.btnReadCA.Radius = 4;
            this.btnReadCA.ShowButtonBorder = true;
            this.btnReadCA.Size = new Size(89, 32);
            this.btnReadCA.TabIndex = 3;
            this.btnReadCA.Text = "读取CA";
            this.btnReadCA.TextAlign = ContentAlignment.MiddleCenter;
            this.btnReadCA.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnReadCA.TextPadding = 0;
            this.btnReadCA.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnReadCA.Click += new EventHandler(this.btnReadCA_Click);
            // 
            // frmBindCompany
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(607, 277);
            this.CloseBox.Size = new Size(45, 45);
            this.Name = "frmBindCompany";
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "读取CA";
            this.Load += new EventHandler(this.FrmBindCompany_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
