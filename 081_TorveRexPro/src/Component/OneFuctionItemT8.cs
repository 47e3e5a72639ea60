/*
 * Function tile made of a filling panel, an icon picture and a rounded blue name label. The icon
 * comes from an assembly resource and the background from the TBContext theme. Load fills and
 * centres the label and loads both images. The panel's SizeChanged recomputes the label's width
 * and position with the same formula.
 */
using DSkin.Controls;
using TorveRex.Bizlogic.global;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public class OneFuctionItemT8 : DSkinUserControl
    {
        private IContainer components = null;
        public DSkinPanel pnlContent;
        public DSkinLabel lblFunName;
        public DSkinPictureBox picFunIcon;

        public string FunName { get; set; }
        public string ToolTip { get; set; }
        public TBContext TBContext { get; set; }
        public string IconAssemblyName { get; set; }
        public string IconResourceName { get; set; }
        public string FunIntroduction { get; set; }
        public OneFuctionItemT8()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FunName and TBContext must be set before Load, because both are dereferenced here.
        /// </summary>
        private void OneFuctionItemT8_Load(object sender, EventArgs e)
        {
            lblFunName.Text = FunName;
            // Width is 20 px per character plus 20, capped at the tile width minus 50. On a
            // 266-wide tile, a 4-character name gives 100 and x = 133 - 50 = 83. A 12-character
            // name gives 260, which is capped to 216, so x = 25.
            lblFunName.Width = FunName.Length * 20 + 20 > Width - 50 ? Width - 50 : FunName.Length * 20 + 20;
            lblFunName.Location = new Point(Width / 2 - lblFunName.Width / 2, lblFunName.Location.Y);
            ToolTip = this.ToolTip;
            picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.IconAssemblyName, this.IconResourceName);
            this.BackgroundImage = TBContext.GetThemeResource(ToolFunIcon.功能, "");
        }

        /// <summary>
        /// Uses the tile's Width rather than the panel's; the panel is docked to fill the tile, so
        /// the two match.
        /// </summary>
        private void pnlContent_SizeChanged(object sender, EventArgs e)
        {
            lblFunName.Width = FunName.Length * 20 + 20 > Width - 50 ? Width - 50 : FunName.Length * 20 + 20;
            lblFunName.Location = new Point(Width / 2 - lblFunName.Width / 2, lblFunName.Location.Y);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OneFuctionItemT8));
            pnlContent = new DSkinPanel();
            picFunIcon = new DSkinPictureBox();
            lblFunName = new DSkinLabel();
            pnlContent.SuspendLayout();
            SuspendLayout();
            pnlContent.BackColor = Color.Transparent;
            pnlContent.BackgroundImageLayout = ImageLayout.Stretch;
            pnlContent.Borders.BottomColor = Color.Transparent;
            pnlContent.Borders.LeftColor = Color.Transparent;
            pnlContent.Borders.RightColor = Color.Transparent;
            pnlContent.Borders.TopColor = Color.Transparent;
            pnlContent.Controls.Add(picFunIcon);
            pnlContent.Controls.Add(lblFunName);
            pnlContent.Cursor = Cursors.Hand;
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.DuiBackgroundRender.BorderColor = Color.Transparent;
            pnlContent.DuiBackgroundRender.Radius = 4;
            pnlContent.DuiBackgroundRender.RenderBorders = true;
            pnlContent.Location = new Point(0, 0);
            pnlContent.Margin = new Padding(0);
            pnlContent.Name = "pnlContent";
            pnlContent.RightBottom = (Image)resources.GetObject("pnlContent.RightBottom");
            pnlContent.Size = new Size(266, 348);
            pnlContent.TabIndex = 1;
            pnlContent.SizeChanged += new EventHandler(pnlContent_SizeChanged);
            picFunIcon.Anchor = AnchorStyles.None;
            picFunIcon.BackgroundImageLayout = ImageLayout.Center;
            picFunIcon.Cursor = Cursors.Hand;
            picFunIcon.Image = null;
            picFunIcon.Images = new Image[1];
            picFunIcon.Location = new Point(61, 55);
            picFunIcon.Name = "picFunIcon";
            picFunIcon.Size = new Size(144, 166);
            picFunIcon.TabIndex = 2;
            picFunIcon.Text = "";
            lblFunName.Anchor = AnchorStyles.None;
            lblFunName.AutoEllipsis = true;
            lblFunName.AutoSize = false;
            lblFunName.BackColor = Color.FromArgb(0, 91, 172);
            lblFunName.Cursor = Cursors.Hand;
            lblFunName.DuiBackgroundRender.BorderColor = Color.FromArgb(0, 91, 172);
            lblFunName.DuiBackgroundRender.Radius = 4;
            lblFunName.DuiBackgroundRender.RenderBorders = true;
            lblFunName.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblFunName.ForeColor = Color.White;
            lblFunName.Location = new Point(72, 250);
            lblFunName.Name = "lblFunName";
            lblFunName.Size = new Size(124, 38);
            lblFunName.TabIndex = 0;
            lblFunName.TextAlign = ContentAlignment.MiddleCenter;
            lblFunName.TextInnerPadding = new Padding(10);
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.Stretch;
            Controls.Add(pnlContent);
            DuiBackgroundRender.BorderColor = Color.Transparent;
            Margin = new Padding(0);
            Name = "OneFuctionItemT8";
            Size = new Size(266, 348);
            Load += new EventHandler(OneFuctionItemT8_Load);
            pnlContent.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
