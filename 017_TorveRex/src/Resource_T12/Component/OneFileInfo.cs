/*
 * A file-info tile that places its icon and labels at fixed positions and switches border, label
 * and background colours as the mouse enters or leaves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Pro.Base;

namespace TorveRex.Resource_T12.Component
{
    public class OneFileInfo : OneFileInfoBase
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     构造
        /// </summary>
        public OneFileInfo() { InitializeComponent(); }

        public override void OneFileInfoBase_MouseEnter(object sender, EventArgs e)
        {
            // One chained assignment gives the border and all three labels the same hover colour.
            DuiBackgroundRender.BorderColor = this.lblFileName.ForeColor = this.lblFileSize.ForeColor = this.lblLastOpenTime.ForeColor = Color.FromArgb(67, 153, 255);
            this.BackColor = Color.FromArgb(240, 247, 255);
        }

        public override void OneFileInfoBase_MouseLeave(object sender, EventArgs e)
        {
            // Restores the resting colours, which match those set at the end of
            // SetControlLocation.
            DuiBackgroundRender.BorderColor = Color.Transparent;
            lblFileName.ForeColor = Color.FromArgb(52, 52, 52);
            lblFileSize.ForeColor = lblLastOpenTime.ForeColor = Color.FromArgb(153, 153, 153);
            this.BackColor = Color.FromArgb(246, 247, 252);
        }

        public override void SetControlLocation()
        {
           // The path label stays hidden.
           this.lblFilePath.Visible = false;
            this.picIcon.Size = new Size(40, 33);
            this.picIcon.Location = new Point(16, 27);
            this.lblFileName.Location = new Point(70, 20);
            // The width is computed once from the current width, e.g. 300 gives 275, so a later
            // resize leaves it unchanged.
            this.lblFileName.Size = new Size(this.Width - 75, 20);
            this.lblFileSize.Location = new Point(70, 47);
            this.lblLastOpenTime.Location = new Point(140, 47);
            DuiBackgroundRender.BorderColor = Color.Transparent;
            lblFileName.ForeColor = Color.FromArgb(52, 52, 52);
            lblFileSize.ForeColor = lblLastOpenTime.ForeColor = Color.FromArgb(153, 153, 153);
            this.BackColor = Color.FromArgb(246, 247, 252);
        }

        protected override void Dispose(bool disposing)
        {
            // Skips disposal while no designer components exist.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Zeroes every border width while the renderer still draws the border whose colour the
        /// mouse handlers switch.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Borders.AllWidth = 0;
            this.Borders.BottomWidth = 0;
            this.Borders.LeftWidth = 0;
            this.Borders.RightWidth = 0;
            this.Borders.TopWidth = 0;
            this.DuiBackgroundRender.BorderColor = Color.Empty;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Name = "OneFileInfo";
            this.ResumeLayout(false);
        }
    }
}
