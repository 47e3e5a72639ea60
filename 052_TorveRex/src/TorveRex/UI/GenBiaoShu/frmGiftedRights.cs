/*
 * Shows a borderless dialog with a background image and a single image button. Clicking the button
 * first makes sure the global user is logged in, using the home form's login prompt if needed. It
 * then asks Service_Unity.authorizeexternal to authorize the sku from
 * TBContext.BasicDB.GiftedRightSkuGuid for the current project's UseZBFileGuid. Each path out of
 * the click handler sets DialogResult to OK, which closes the form when it is shown modally. Set
 * TBContext and frmHomeBase before the button is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.UI;
using DSkin.Forms;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.EntityPro;
using AlvorioWinLib.Common.BaseForm;

namespace TorveRex.UI.GenBiaoShu
{
    public class frmGiftedRights : DSkinForm
    {
        private DSkin.Controls.DSkinPictureBox picBtn;
        private TBContext m_TBContext;
        private EpHomeBase m_frmHomeBase;
      
        /// <summary>
        /// Supplies the sku guid and the current project that the click handler reads; it is null
        /// until a caller assigns it.
        /// </summary>
        public TorveRex.Bizlogic.@global.TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        /// <summary>
        /// Used only to show the login prompt when the user is not logged in.
        /// </summary>
        [System.CLSCompliant(false)]
        public EpHomeBase frmHomeBase
        {
            get { return m_frmHomeBase; }
            set { m_frmHomeBase = value; }
        }

        private IContainer components;

        public frmGiftedRights()
        {
            InitializeComponent();
        }

        /// <summary>
        /// clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.picBtn = new DSkin.Controls.DSkinPictureBox();
            this.SuspendLayout();
            // 
            // picBtn
            // 
            this.picBtn.BackgroundImage = TorveRex.UI.Properties.Resources.frmGiftedRightsMainBtn;
            this.picBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBtn.Image = null;
            this.picBtn.Images = null;
            this.picBtn.Location = new System.Drawing.Point(144, 511);
            this.picBtn.Name = "picBtn";
            this.picBtn.Size = new System.Drawing.Size(291, 71);
            this.picBtn.TabIndex = 0;
            this.picBtn.Text = "dSkinPictureBox1";
            this.picBtn.Click += new System.EventHandler(this.picBtn_Click);
            // 
            // frmGiftedRights
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = TorveRex.UI.Properties.Resources.frmGiftedRightsMain;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(592, 585);
            this.Controls.Add(this.picBtn);
            this.Name = "frmGiftedRights";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.ResumeLayout(false);

        }

        #endregion


        private void picBtn_Click(object sender, EventArgs e)
        {
            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                frmHomeBase.ShowLogin();

                // Login state is checked again because the prompt can be closed without logging
                // in.
                if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    MsgBox.ShowInformation("未完成登录，无法操作！");
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    return;
                }
            }

            string strMsg = "";
            string strSkuGuid = TBContext.BasicDB.GiftedRightSkuGuid;
            string strInvalidSkuName = "";


            Service_Unity objService_Unity = new Service_Unity();
            // The service fills strInvalidSkuName and strMsg by ref, and only strInvalidSkuName is
            // read below.
            bool flag = objService_Unity.authorizeexternal(AdvanceTBGlobalInfo.gUser.Phone, AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, strSkuGuid, TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, ref strInvalidSkuName, ref strMsg);
            if (!flag)
            {
                // An invalid sku name containing 过期 is reported as an expired purchase, and any
                // other failure gets a generic error.
                if (String.IsNullOrEmpty(strInvalidSkuName) == false && strInvalidSkuName.Contains("过期"))
                {
                    MsgBox.ShowInformation("尊敬的客户：您当前购买的产品服务已过期，请及时续费。");
                }
                else
                {
                    MsgBox.ShowError("系统出现异常，请稍后重试！");
                }

                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }


            // Success sets the same OK result as the failure paths.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
