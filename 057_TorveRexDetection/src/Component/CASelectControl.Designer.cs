using DSkin.Controls;
using System.ComponentModel;

#pragma warning disable 0169, 1591, 0162, 0618, 0168, 0219, 8981, 0414, 8603, 8600
namespace TorveRex.Detection.Component
{
    partial class CASelectControl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCAInfo = new DSkin.Controls.DSkinLabel();
            this.SuspendLayout();
            this.lblCAInfo.AutoEllipsis = true;
            this.lblCAInfo.AutoSize = false;
            this.lblCAInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCAInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCAInfo.ForeColor = System.Drawing.Color.FromArgb(36, 37, 38);
            this.lblCAInfo.Location = new System.Drawing.Point(50, 88);
            this.lblCAInfo.Name = "lblCAInfo";
            this.lblCAInfo.Size = new System.Drawing.Size(138, 40);
            this.lblCAInfo.TabIndex = 1;
            this.lblCAInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCAInfo.Click += new System.EventHandler(this.CASelectControl_Click);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::TorveRex.Detection.Properties.Resources.selectCaBg;
            this.Controls.Add(this.lblCAInfo);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.DuiBackgroundRender.BorderWidth = 0;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CASelectControl";
            this.Size = new System.Drawing.Size(238, 155);
            this.Load += new System.EventHandler(this.CASelectControl_Load);
            this.Click += new System.EventHandler(this.CASelectControl_Click);
            this.MouseEnter += new System.EventHandler(this.CASelectControl_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.CASelectControl_MouseLeave);
            this.ResumeLayout(false);
        }

        #endregion
        public DSkinLabel lblCAInfo;
    }
}
