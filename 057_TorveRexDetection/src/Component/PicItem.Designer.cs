using DSkin.DirectUI;
using DSkin.DirectUI.Transform;
using System.ComponentModel;

#pragma warning disable 0169, 1591, 0162, 0618, 0168, 0219, 8981, 0414, 8603, 8600
namespace TorveRex.Detection.Component
{
    partial class PicItem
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
            this.lblLine = new DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            this.lblLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblLine.DesignModeCanMove = false;
            this.lblLine.DesignModeCanResize = false;
            this.lblLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLine.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLine.Location = new System.Drawing.Point(0, 0);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(173, 45);
            this.Controls.Add(this.lblLine);
            this.Size = new System.Drawing.Size(173, 45);
            this.ResumeLayout();
        }
        #endregion

        public DuiLabel lblLine;
    }
}
