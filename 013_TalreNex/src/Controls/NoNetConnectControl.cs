/*
 * A placeholder shown when there is no network: a panel holding an image and a message label, kept
 * centered in the control. If the panel has no MinimumSize, which is the case unless the Size
 * constructor ran, each resize either restores the 400x300 designer layout or fits the panel's
 * height to a shorter control. The Size constructor pins the panel by setting its minimum and
 * maximum, so later resizes only re-center it.
 */
namespace TalreNex.Controls
{
    using DSkin.Controls;
    using TalreNex.Properties;
    using KSvgTydSsEcH4xBY51;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class NoNetConnectControl : DSkinUserControl
    {
        private IContainer components;
        private DSkinPanel panContent;
        private DSkinPictureBox picNoNet;
        public DSkinLabel lblNoNetTip;

        public NoNetConnectControl()
        {
            zloptPT3E1ZQIvUcYA.f0MY0Vse9wKYPkDriQ.UM4qyAgzOuyI3();
            this.InitializeComponent();
        }

        /// <summary>
        /// The label is stretched to the control's width, which is 714 pixels from
        /// InitializeComponent at this point.
        /// </summary>
        public NoNetConnectControl(string strTip)
        {
            zloptPT3E1ZQIvUcYA.f0MY0Vse9wKYPkDriQ.UM4qyAgzOuyI3();
            this.InitializeComponent();
            this.lblNoNetTip.Text = strTip;
            this.lblNoNetTip.Width = base.Width;
        }

        public NoNetConnectControl(Size defaultSize)
        {
            zloptPT3E1ZQIvUcYA.f0MY0Vse9wKYPkDriQ.UM4qyAgzOuyI3();
            this.InitializeComponent();
            // Setting MinimumSize equal to MaximumSize fixes the panel size. It also makes
            // MinimumSize non-zero, so SizeChanged skips its resizing branch unless defaultSize is
            // 0x0.
            Size size = this.panContent.MinimumSize = this.panContent.MaximumSize = defaultSize;
            this.panContent.Size = size;
            // Places the message 25 pixels above the panel's bottom edge.
            this.lblNoNetTip.Location = new Point(0, this.panContent.Height - 0x19);
        }

        private void NoNetConnectControl_Load(object sender, EventArgs e)
        {
        }

        public string NoNetTip
        {
            get
            {
                return this.lblNoNetTip.Text;
            }
            set
            {
                this.lblNoNetTip.Text = value;
                // Widens the label to the control's current width, the same way the string
                // constructor does.
                this.lblNoNetTip.Width = base.Width;
            }
        }

        private void NoNetConnectControl_SizeChanged(object sender, EventArgs e)
        {
            // A zero MinimumSize means the Size constructor did not pin the panel.
            if (this.panContent.MinimumSize == new Size(0, 0))
            {
                // In a tall control the panel snaps to the 400x300 layout from the designer, with
                // the message at y = 231.
                if (base.Height >= 300)
                {
                    this.panContent.Size = new Size(0x190, 300);
                    this.lblNoNetTip.Location = new Point(0, 0xe7);
                }
                else
                {
                    // A shorter control gets a panel of the same height, with the message 25
                    // pixels above its bottom: a height of 200 puts it at y = 175.
                    this.panContent.Size = new Size(this.panContent.Width, base.Height);
                    this.lblNoNetTip.Location = new Point(0, this.panContent.Height - 0x19);
                }
            }
            // Centers the panel using integer division. At the designer size of 714x482 with a
            // 400x300 panel, this gives (157, 91), the location set in InitializeComponent.
            this.panContent.Location = new Point((base.Width - this.panContent.Width) / 2, (base.Height - this.panContent.Height) / 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panContent = new DSkinPanel();
            this.lblNoNetTip = new DSkinLabel();
            this.picNoNet = new DSkinPictureBox();
            this.panContent.SuspendLayout();
            base.SuspendLayout();
            this.panContent.Anchor = AnchorStyles.None;
            this.panContent.BackColor = Color.Transparent;
            this.panContent.Controls.Add(this.lblNoNetTip);
            this.panContent.Controls.Add(this.picNoNet);
            this.panContent.Location = new Point(0x9d, 0x5b);
            this.panContent.Margin = new Padding(0);
            this.panContent.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x2444);
            this.panContent.RightBottom = null;
            this.panContent.Size = new Size(0x190, 300);
            this.panContent.TabIndex = 4;
            this.lblNoNetTip.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblNoNetTip.AutoSize = false;
            this.lblNoNetTip.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblNoNetTip.ForeColor = Color.FromArgb(0x85, 0x85, 0x85);
            this.lblNoNetTip.Location = new Point(0, 0xe7);
            this.lblNoNetTip.Margin = new Padding(0);
            this.lblNoNetTip.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x2458);
            this.lblNoNetTip.Size = new Size(0x190, 0x16);
            this.lblNoNetTip.TabIndex = 1;
            this.lblNoNetTip.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x2472);
            this.lblNoNetTip.TextAlign = ContentAlignment.MiddleCenter;
            this.picNoNet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.picNoNet.BackgroundImage = Resources.picNoNet;
            this.picNoNet.BackgroundImageLayout = ImageLayout.Zoom;
            this.picNoNet.Image = null;
            this.picNoNet.Images = new Image[1];
            this.picNoNet.Location = new Point(0x36, 14);
            this.picNoNet.Margin = new Padding(0);
            this.picNoNet.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x2480);
            this.picNoNet.Size = new Size(0x123, 0x111);
            this.picNoNet.TabIndex = 0;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Center;
            base.Borders.AllWidth = 0;
            base.Borders.BottomWidth = 0;
            base.Borders.LeftWidth = 0;
            base.Borders.RightWidth = 0;
            base.Borders.TopWidth = 0;
            base.Controls.Add(this.panContent);
            base.Cursor = Cursors.Default;
            base.DuiBackgroundRender.BorderColor = Color.FromArgb(0xf9, 0xf9, 0xf9);
            base.DuiBackgroundRender.Radius = 3;
            base.DuiBackgroundRender.RenderBorders = true;
            base.Margin = new Padding(0);
            base.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x249a);
            base.Size = new Size(0x2ca, 0x1e2);
            base.Load += new EventHandler(this.NoNetConnectControl_Load);
            base.SizeChanged += new EventHandler(this.NoNetConnectControl_SizeChanged);
            this.panContent.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
