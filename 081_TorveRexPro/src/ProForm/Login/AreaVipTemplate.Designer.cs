namespace TorveRex.Pro.ProForm.Login
{
    partial class AreaVipTemplate
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DSkin.DirectUI.DuiLabel linkBuyVip;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.linkBuyVip = new DSkin.DirectUI.DuiLabel();
            this.linkBuyVip.AutoSize = true;
            this.linkBuyVip.DesignModeCanMove = false;
            this.linkBuyVip.DesignModeCanResize = false;
            this.linkBuyVip.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(488), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.linkBuyVip.ForeColor = System.Drawing.Color.Blue;
            this.linkBuyVip.Location = new System.Drawing.Point(292, 6);
            this.linkBuyVip.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(74858);
            this.linkBuyVip.Size = new System.Drawing.Size(34, 21);
            this.linkBuyVip.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(44540);
            // 
            // AreaVipTemplate
            // 
            this.Controls.Add(this.linkBuyVip);
            this.Size = new System.Drawing.Size(321, 35);
        }
        #endregion
    }
}
