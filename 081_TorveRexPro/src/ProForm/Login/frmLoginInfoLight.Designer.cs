using DSkin.Controls;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.ProBiz;
using TorveRex.Pro.Component;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm.Login
{
    public partial class frmLoginInfoLight : frmLoginInfo
    {
        private System.ComponentModel.IContainer components = null;
        public frmLoginInfoLight() : base()
        {
        }

        public frmLoginInfoLight(Bizlogic.@global.TBContext tBContext)
        {
            TBContext = tBContext;
            SetSize();
            SetVipInfo();
        }

        public override void SetSize()
        {
            this.Size = new System.Drawing.Size(300, pnlHead.Height + pnlVip.Height + pnlMenus.Height);
        }

        public override void SetVipInfo()
        {
            picHead.Click += PicHead_Click;
            picHead.Cursor = Cursors.Hand;

            //#######会员信息##########
            pnlVip.Controls.Clear();
            pnlVip.Padding = new Padding(10, 0, 10, 0);
            CtrBuyVipBtn ctrBuyVip1 = new CtrBuyVipBtn();
            ctrBuyVip1.ShowBuy += ctrBuyVip_ShowBuy;
            ctrBuyVip1.Location = new Point(10, 0);

            pnlVip.Controls.Add(ctrBuyVip1);
            int iCount = 64;
            int iCtrHeight = 0;

            var curDate = new Bizlogic.Helper.SystemHelper().NowTime();
            foreach (var item in TBContext.AllVipProduct.OrderByDescending(p => p.ExpireDate ?? Convert.ToDateTime(null)).ThenByDescending(t => t.ProductName))
            {

                if (item.ExpireDate != null && item.ExpireDate != Convert.ToDateTime(null) && item.ExpireDate >= curDate)
                {
                    CtrAreaVip ctrVip = new CtrAreaVip(item);
                    ctrVip.ShowBuy += CtrArea_ShowBuy;
                    ctrVip.MouseEnter += CtrArea_MouseEnter;
                    ctrVip.MouseLeave += CtrArea_MouseLeave;
                    ctrVip.Location = new Point(10, iCount);
                    pnlVip.Controls.Add(ctrVip);
                    iCount += ctrVip.Height;
                    iCtrHeight = ctrVip.Height;
                }
            }
            if (iCount > iCtrHeight * 8 + 64)
            {
                iCount = iCtrHeight * 8 + 64;
            }
            this.Height = pnlHead.Height + iCount + pnlMenus.Height;
            SetSize();
        }

        #region ===========================事件========================
        private void PicHead_Click(object sender, EventArgs e)
        {
            ((HomeLoginBase)ctrLoginTop).ShowUserEdit();
        }

        private void CtrArea_MouseLeave(object sender, EventArgs e)
        {
            ((CtrAreaVip)sender).BackColor = Color.Transparent;
        }

        private void CtrArea_MouseEnter(object sender, EventArgs e)
        {
            ((CtrAreaVip)sender).BackColor = Color.WhiteSmoke;
        }

        private void CtrArea_ShowBuy(object sender, EventArgs e)
        {
            this.Deactivate -= FrmLoginInfo_Deactivate;
            timerClose.Stop();
            string productId = ((CtrAreaVip)sender).Tag.ToString();

            ((HomeLoginBase)ctrLoginTop).ShowVipForm(user.UserGuid, null, productId);
            this.Deactivate += FrmLoginInfo_Deactivate;
            timerClose.Start();
        }

        private void ctrBuyVip_ShowBuy(object sender, EventArgs e)
        {
            ((HomeLoginBase)ctrLoginTop).ShowVipForm(user.UserGuid, "", "");
        }
        #endregion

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "frmLoginInfoLight";
        }

        #endregion
    }
}
