/*
 * Shows a larger function card with a bold name, an icon from an embedded resource and a short
 * introduction on a themed rounded panel. Callers set the properties before the card loads, and
 * the Load handler copies them into the controls once. Hovering over the panel or any child
 * control turns the introduction text blue, and leaving restores its resting color.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using DSkin.Controls;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.Component
{
    public class OneFuctionItemT3 : DSkinUserControl
    {
        private string funName;
        
        private string toolTipText;
        
        private string iconAssemblyName;
        
        private string iconResourceName;
        
        private string funIntroduction;

        private IContainer components;

        public DSkinPanel pnlContent;

        public DSkinLabel lblFunName;

        public DSkinPictureBox picFunIcon;

        public DSkinLabel lbIntroduction;
        
        public string FunName
        {
            get
            {
                return this.funName;
            }
            set
            {
                this.funName = value;
            }
        }
        
        public string ToolTip
        {
            get
            {
                return this.toolTipText;
            }
            set
            {
                this.toolTipText = value;
            }
        }
        
        public string IconAssemblyName
        {
            get
            {
                return this.iconAssemblyName;
            }
            set
            {
                this.iconAssemblyName = value;
            }
        }
        
        public string IconResourceName
        {
            get
            {
                return this.iconResourceName;
            }
            set
            {
                this.iconResourceName = value;
            }
        }
        
        public string FunIntroduction
        {
            get
            {
                return this.funIntroduction;
            }
            set
            {
                this.funIntroduction = value;
            }
        }

        public OneFuctionItemT3()
        {
            this.InitializeComponent();
        }
        
        private void OneFuctionItemT3_Load(object sender, EventArgs e)
        {
            this.lblFunName.Text = this.FunName;
            this.ToolTip = this.ToolTip;
            // The icon always comes from an embedded resource named by the two properties.
            this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.IconAssemblyName, this.IconResourceName);
            this.lbIntroduction.Text = this.FunIntroduction;
            // The panel background is a themed resource fetched by key, with the second argument
            // passed as given.
            this.pnlContent.BackgroundImage = ResourceHelper.GetThemeResource("QuarterBackgroundSelected", "4ebbfd");
        }
        
        /// <summary>
        /// Hooked to the panel and every child but not to the card itself, so the effect covers
        /// only the panel area.
        /// </summary>
        private void OneFuctionItemT3_MouseEnter(object sender, EventArgs e)
        {
            this.lbIntroduction.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
        }
        
        private void OneFuctionItemT3_MouseLeave(object sender, EventArgs e)
        {
            // Same value as the designer's initial introduction color, which restores the resting
            // look.
            this.lbIntroduction.ForeColor = System.Drawing.Color.FromArgb(52, 81, 123);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the 300x160 card has 15 px of bottom padding, so the docked panel fills
        /// 300x145 and leaves a transparent strip below it. The introduction label is anchored on
        /// all four sides, so it resizes with the panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OneFuctionItemT3));
            this.pnlContent = new DSkinPanel();
            this.lbIntroduction = new DSkinLabel();
            this.picFunIcon = new DSkinPictureBox();
            this.lblFunName = new DSkinLabel();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = Color.Transparent;
            this.pnlContent.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlContent.Controls.Add(this.lbIntroduction);
            this.pnlContent.Controls.Add(this.picFunIcon);
            this.pnlContent.Controls.Add(this.lblFunName);
            this.pnlContent.Cursor = Cursors.Hand;
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.DuiBackgroundRender.BorderColor = Color.Empty;
            this.pnlContent.DuiBackgroundRender.BorderWidth = 0;
            this.pnlContent.DuiBackgroundRender.Radius = 10;
            this.pnlContent.DuiBackgroundRender.RenderBorders = true;
            this.pnlContent.Location = new Point(0, 0);
            this.pnlContent.Margin = new Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = (Image)resources.GetObject("pnlContent.RightBottom");
            this.pnlContent.Size = new Size(300, 145);
            this.pnlContent.TabIndex = 1;
            this.pnlContent.MouseEnter += new EventHandler(this.OneFuctionItemT3_MouseEnter);
            this.pnlContent.MouseLeave += new EventHandler(this.OneFuctionItemT3_MouseLeave);
            // 
            // lbIntroduction
            // 
            this.lbIntroduction.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbIntroduction.AutoEllipsis = true;
            this.lbIntroduction.AutoSize = false;
            this.lbIntroduction.Cursor = Cursors.Hand;
            this.lbIntroduction.Font = new Font("Microsoft YaHei", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbIntroduction.ForeColor = Color.FromArgb(52, 81, 123);
            this.lbIntroduction.Location = new Point(30, 71);
            this.lbIntroduction.Margin = new Padding(0);
            this.lbIntroduction.Name = "lbIntroduction";
            this.lbIntroduction.Size = new Size(238, 44);
            this.lbIntroduction.TabIndex = 11;
            this.lbIntroduction.MouseEnter += new EventHandler(this.OneFuctionItemT3_MouseEnter);
            this.lbIntroduction.MouseLeave += new EventHandler(this.OneFuctionItemT3_MouseLeave);
            // 
            // picFunIcon
            // 
            this.picFunIcon.BackgroundImageLayout = ImageLayout.Center;
            this.picFunIcon.Cursor = Cursors.Hand;
            this.picFunIcon.Image = null;
            this.picFunIcon.Images = new Image[1];
            this.picFunIcon.Location = new Point(30, 36);
            this.picFunIcon.Name = "picFunIcon";
            this.picFunIcon.Size = new Size(26, 26);
            this.picFunIcon.TabIndex = 2;
            this.picFunIcon.Text = "";
            this.picFunIcon.MouseEnter += new EventHandler(this.OneFuctionItemT3_MouseEnter);
            this.picFunIcon.MouseLeave += new EventHandler(this.OneFuctionItemT3_MouseLeave);
            // 
            // lblFunName
            // 
            this.lblFunName.AutoEllipsis = true;
            this.lblFunName.AutoSize = false;
            this.lblFunName.Cursor = Cursors.Hand;
            this.lblFunName.Font = new Font("Microsoft YaHei", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblFunName.ForeColor = Color.FromArgb(21, 42, 71);
            this.lblFunName.Location = new Point(68, 36);
            this.lblFunName.Name = "lblFunName";
            this.lblFunName.Size = new Size(200, 29);
            this.lblFunName.TabIndex = 0;
            this.lblFunName.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFunName.MouseEnter += new EventHandler(this.OneFuctionItemT3_MouseEnter);
            this.lblFunName.MouseLeave += new EventHandler(this.OneFuctionItemT3_MouseLeave);
            // 
            // OneFuctionItemT3
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.pnlContent);
            this.DuiBackgroundRender.BorderColor = Color.Transparent;
            this.DuiBackgroundRender.Radius = 10;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Margin = new Padding(0);
            this.Name = "OneFuctionItemT3";
            this.Padding = new Padding(0, 0, 0, 15);
            this.Size = new Size(300, 160);
            this.Load += new EventHandler(this.OneFuctionItemT3_Load);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
