/*
 * Shows a notice panel with a picture on the left and a text label beside it, inside a panel that
 * fills the control within a 2-pixel padding. When the control loads, the panel background is
 * replaced by a theme image looked up through TBContext.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic.global;
using DSkin.Controls;
using TalreNex.Controls;
using DSkin.DirectUI;

namespace TorveRex.Pro.Component
{
    public class CtrLoginInfoNoNet : DSkinUserControl
    {
        /// <summary>
        /// Must be assigned before the Load event fires, because the load handler calls
        /// GetThemeResource on it.
        /// </summary>
        public TBContext TBContext;

        private System.ComponentModel.IContainer components;
        private DSkinPictureBox picHead;
        private ContentLabel lblNotice;
        private DSkinPanel pnlCtl;

        public CtrLoginInfoNoNet()
        {
            InitializeComponent();
        }

        private void CtrLoginInfoNoNet_Load(object sender, EventArgs e)
        {
            pnlCtl.BackgroundImage = TBContext.GetThemeResource("Resources/ico/user_info_bg.png", "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrLoginInfoNoNet));
            this.picHead = new DSkinPictureBox();
            this.pnlCtl = new DSkinPanel();
            this.lblNotice = new ContentLabel();
            this.pnlCtl.SuspendLayout();
            this.SuspendLayout();
            // 
            // picHead
            // 
            this.picHead.Anchor = AnchorStyles.Left;
            this.picHead.BackgroundImage = TorveRex.Pro.Properties.Resources.picHeadNonet;
            this.picHead.BackgroundImageLayout = ImageLayout.Center;
            this.picHead.Image = null;
            this.picHead.Images = null;
            this.picHead.Location = new Point(30, 30);
            this.picHead.Name = "picHead";
            this.picHead.Size = new Size(70, 70);
            this.picHead.TabIndex = 0;
            this.picHead.Text = "picHead";
            // 
            // pnlCtl
            // 
            this.pnlCtl.BackColor = Color.Transparent;
            this.pnlCtl.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlCtl.Controls.Add(this.lblNotice);
            this.pnlCtl.Controls.Add(this.picHead);
            this.pnlCtl.Dock = DockStyle.Fill;
            this.pnlCtl.DuiBackgroundRender.BorderColor = Color.White;
            this.pnlCtl.DuiBackgroundRender.Radius = 4;
            this.pnlCtl.Location = new Point(2, 2);
            this.pnlCtl.Name = "pnlCtl";
            this.pnlCtl.RightBottom = (Image)resources.GetObject("pnlCtl.RightBottom");
            this.pnlCtl.Size = new Size(776, 136);
            this.pnlCtl.TabIndex = 2;
            this.pnlCtl.Text = "pnlCtl";
            // 
            // lblNotice
            // 
            this.lblNotice.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblNotice.AutoEllipsis = true;
            this.lblNotice.AutoSize = false;
            this.lblNotice.Font = new Font("FONT_NAME", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblNotice.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblNotice.Location = new Point(108, 30);
            this.lblNotice.Margin = new Padding(0);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new Size(636, 70);
            this.lblNotice.TabIndex = 1;
            this.lblNotice.Text = "NOTICE_TEXT";
            this.lblNotice.TextAlign = ContentAlignment.MiddleLeft;
            this.lblNotice.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // CtrLoginInfoNoNet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.pnlCtl);
            this.DuiBackgroundRender.BorderColor = Color.White;
            this.DuiBackgroundRender.Radius = 4;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Name = "CtrLoginInfoNoNet";
            this.Padding = new Padding(2);
            this.Size = new Size(780, 140);
            this.Load += new EventHandler(this.CtrLoginInfoNoNet_Load);
            this.pnlCtl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
