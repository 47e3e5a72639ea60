/*
 * Stacks two sections in one docked column inside 15-pixel padding: a heading over a 100-pixel
 * panel, then a heading over a panel that fills the rest.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;

namespace TorveRex.Pro.Component
{
    public class CtrChoosePlatform : UserControl
    {
        private IContainer components;

        private ContentLabel lblHistory;

        private DSkinPanel pnlHistory;

        private ContentLabel headerAll;

        private DSkinPanel pnlAll;

        public CtrChoosePlatform()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs from the last-added control to the first, so lblHistory lands on top and
        /// pnlAll fills whatever height remains.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrChoosePlatform));
            this.pnlAll = new DSkin.Controls.DSkinPanel();
            this.headerAll = new TalreNex.Controls.ContentLabel();
            this.pnlHistory = new DSkin.Controls.DSkinPanel();
            this.lblHistory = new TalreNex.Controls.ContentLabel();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.BackColor = System.Drawing.Color.Transparent;
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(15, 163);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlAll.RightBottom")));
            this.pnlAll.Size = new System.Drawing.Size(1260, 545);
            this.pnlAll.TabIndex = 3;
            this.pnlAll.Text = "";
            // 
            // headerAll
            // 
            this.headerAll.AutoEllipsis = true;
            this.headerAll.AutoSize = false;
            this.headerAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerAll.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.headerAll.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.headerAll.Location = new System.Drawing.Point(15, 139);
            this.headerAll.Margin = new System.Windows.Forms.Padding(0);
            this.headerAll.Name = "headerAll";
            this.headerAll.Size = new System.Drawing.Size(1260, 24);
            this.headerAll.TabIndex = 2;
            this.headerAll.Text = "全部模块";
            this.headerAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.headerAll.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlHistory
            // 
            this.pnlHistory.BackColor = System.Drawing.Color.Transparent;
            this.pnlHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHistory.Location = new System.Drawing.Point(15, 39);
            this.pnlHistory.Name = "pnlHistory";
            this.pnlHistory.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlHistory.RightBottom")));
            this.pnlHistory.Size = new System.Drawing.Size(1260, 100);
            this.pnlHistory.TabIndex = 1;
            this.pnlHistory.Text = "";
            // 
            // lblHistory
            // 
            this.lblHistory.AutoEllipsis = true;
            this.lblHistory.AutoSize = false;
            this.lblHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHistory.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblHistory.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblHistory.Location = new System.Drawing.Point(15, 15);
            this.lblHistory.Margin = new System.Windows.Forms.Padding(0);
            this.lblHistory.Name = "lblHistory";
            this.lblHistory.Size = new System.Drawing.Size(1260, 24);
            this.lblHistory.TabIndex = 0;
            this.lblHistory.Text = "最近使用";
            this.lblHistory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHistory.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // CtrChoosePlatform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlAll);
            this.Controls.Add(this.headerAll);
            this.Controls.Add(this.pnlHistory);
            this.Controls.Add(this.lblHistory);
            this.Name = "CtrChoosePlatform";
            this.Padding = new System.Windows.Forms.Padding(15, 15, 15, 25);
            this.Size = new System.Drawing.Size(1290, 733);
            this.ResumeLayout(false);
        }
    }
}
