// Own code written for the build: the function tile of the T9 home desk (080 HomeDeskCtlT9.LoadFunctionList
// fills it). Written from that caller; it is OneFuctionItemT8's tile at the T9 desk's size.
using DSkin.Controls;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public class OneFuctionItemT9 : DSkinUserControl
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

        public OneFuctionItemT9()
        {
            InitializeComponent();
        }

        private void OneFuctionItemT9_Load(object sender, EventArgs e)
        {
            lblFunName.Text = FunName;
            CenterName();
            picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.IconAssemblyName, this.IconResourceName);
            // The tile background comes from the current theme, so TBContext must be assigned
            // before the control loads.
            this.BackgroundImage = TBContext.GetThemeResource(ToolFunIcon.功能, "");
        }

        private void pnlContent_SizeChanged(object sender, EventArgs e)
        {
            CenterName();
        }

        /// <summary>
        /// 20 px per character plus 20, capped at the tile width less 30, centred.
        /// </summary>
        private void CenterName()
        {
            int len = FunName == null ? 0 : FunName.Length;
            lblFunName.Width = len * 20 + 20 > Width - 30 ? Width - 30 : len * 20 + 20;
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
            pnlContent = new DSkinPanel();
            picFunIcon = new DSkinPictureBox();
            lblFunName = new DSkinLabel();
            pnlContent.SuspendLayout();
            SuspendLayout();
            pnlContent.BackColor = Color.Transparent;
            pnlContent.BackgroundImageLayout = ImageLayout.Stretch;
            pnlContent.Controls.Add(picFunIcon);
            pnlContent.Controls.Add(lblFunName);
            pnlContent.Cursor = Cursors.Hand;
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(0, 0);
            pnlContent.Margin = new Padding(0);
            pnlContent.Name = "pnlContent";
            pnlContent.Size = new Size(200, 288);
            pnlContent.TabIndex = 1;
            pnlContent.SizeChanged += new EventHandler(pnlContent_SizeChanged);
            picFunIcon.Anchor = AnchorStyles.None;
            picFunIcon.BackgroundImageLayout = ImageLayout.Zoom;
            picFunIcon.Cursor = Cursors.Hand;
            picFunIcon.Location = new Point(46, 45);
            picFunIcon.Name = "picFunIcon";
            picFunIcon.Size = new Size(108, 125);
            picFunIcon.TabIndex = 2;
            lblFunName.Anchor = AnchorStyles.None;
            lblFunName.AutoEllipsis = true;
            lblFunName.AutoSize = false;
            lblFunName.BackColor = Color.FromArgb(0, 91, 172);
            lblFunName.Cursor = Cursors.Hand;
            lblFunName.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblFunName.ForeColor = Color.White;
            lblFunName.Location = new Point(50, 205);
            lblFunName.Name = "lblFunName";
            lblFunName.Size = new Size(100, 34);
            lblFunName.TabIndex = 0;
            lblFunName.TextAlign = ContentAlignment.MiddleCenter;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.Stretch;
            Controls.Add(pnlContent);
            Margin = new Padding(0);
            Name = "OneFuctionItemT9";
            Size = new Size(200, 288);
            Load += new EventHandler(OneFuctionItemT9_Load);
            pnlContent.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
