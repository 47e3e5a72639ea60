/*
 * Shows one clickable function card with a bold name, an icon, an introduction text and a bottom
 * image on a rounded skinned panel that fills the control. The five string properties only store
 * values. The Load handler copies them into the child controls once, so callers must set them
 * before the control is first shown. Hovering over the panel or any of its four children recolors
 * the introduction text. Resizing the panel keeps the bottom image 40 pixels above the control's
 * lower edge.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using AlvorioWinLib.Common;
using DSkin.Controls;
using DSkin;

namespace TorveRex.Pro.Component
{
	public class OneBFuctionItemT3 : DSkinUserControl
    {
        #region Fields

        /// <summary>
        /// These backing fields start as null and are read only by the Load handler.
        /// </summary>
        private string _FunName;

        private string _ToolTip;

        private string _IconAssemblyName;

        private string _IconResourceName;

        private string _FunIntroduction;

        #endregion Fields

        #region Properties

        public string FunName
        {
            get
            {
                return this._FunName;
            }
            set
            {
                this._FunName = value;
            }
        }

        public string ToolTip
        {
            get
            {
                return this._ToolTip;
            }
            set
            {
                this._ToolTip = value;
            }
        }

        public string IconAssemblyName
        {
            get
            {
                return this._IconAssemblyName;
            }
            set
            {
                this._IconAssemblyName = value;
            }
        }

        public string IconResourceName
        {
            get
            {
                return this._IconResourceName;
            }
            set
            {
                this._IconResourceName = value;
            }
        }

        public string FunIntroduction
        {
            get
            {
                return this._FunIntroduction;
            }
            set
            {
                this._FunIntroduction = value;
            }
        }

        #endregion Properties

        #region Constructors

        public OneBFuctionItemT3()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        private void OneBFuctionItemT3_Load(object sender, System.EventArgs e)
        {
            this.lblFunName.Text = this.FunName;
            this.ToolTip = this.ToolTip;
            // Looks up the icon by assembly and resource name, replacing the theme image that
            // InitializeComponent gave picFunIcon.
            this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.IconAssemblyName, this.IconResourceName);
            this.lbIntroduction.Text = this.FunIntroduction;
        }

        private void OneBFuctionItemT3_MouseEnter(object sender, System.EventArgs e)
        {
            // Wired to the panel and every child because moving the pointer onto a child raises
            // MouseLeave on the panel; the child's MouseEnter then applies the highlight again.
            this.lbIntroduction.ForeColor = Color.FromArgb(13, 94, 250);
        }

        private void OneBFuctionItemT3_MouseLeave(object sender, System.EventArgs e)
        {
            // Matches the color set in InitializeComponent, so leaving returns the text to its
            // first look.
            this.lbIntroduction.ForeColor = Color.FromArgb(52, 81, 123);
        }

        private void pnlContent_SizeChanged(object sender, System.EventArgs e)
        {
            // Uses the control's own Height, keeping X. At the designer height 248 with the image
            // height 33, Y = 248 - 40 - 33 = 175.
            this.picBsCheck.Location = new System.Drawing.Point(this.picBsCheck.Location.X, this.Height - 40 - this.picBsCheck.Height);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OneBFuctionItemT3));
            this.pnlContent = new DSkin.Controls.DSkinPanel();
            this.picBsCheck = new DSkin.Controls.DSkinPictureBox();
            this.lbIntroduction = new DSkin.Controls.DSkinLabel();
            this.picFunIcon = new DSkin.Controls.DSkinPictureBox();
            this.lblFunName = new DSkin.Controls.DSkinLabel();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.Transparent;
            this.pnlContent.Controls.Add(this.picBsCheck);
            this.pnlContent.Controls.Add(this.lbIntroduction);
            this.pnlContent.Controls.Add(this.picFunIcon);
            this.pnlContent.Controls.Add(this.lblFunName);
            this.pnlContent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlContent.DuiBackgroundRender.Radius = 10;
            this.pnlContent.DuiBackgroundRender.RenderBorders = true;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlContent.RightBottom")));
            this.pnlContent.Size = new System.Drawing.Size(380, 248);
            this.pnlContent.TabIndex = 1;
            this.pnlContent.SizeChanged += new System.EventHandler(this.pnlContent_SizeChanged);
            this.pnlContent.MouseEnter += new System.EventHandler(this.OneBFuctionItemT3_MouseEnter);
            this.pnlContent.MouseLeave += new System.EventHandler(this.OneBFuctionItemT3_MouseLeave);
            // 
            // picBsCheck
            // 
            this.picBsCheck.BackgroundImage = ResourceHelper.GetThemeResource("point_OneBFuctionItemT3_8BdhNQeYkT7cG8byG1UsEw==", "AssemblyResource");
            this.picBsCheck.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picBsCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBsCheck.Image = null;
            this.picBsCheck.Images = new System.Drawing.Image[] {
        null};
            this.picBsCheck.Location = new System.Drawing.Point(30, 180);
            this.picBsCheck.Name = "picBsCheck";
            this.picBsCheck.Size = new System.Drawing.Size(76, 33);
            this.picBsCheck.TabIndex = 11;
            this.picBsCheck.Text = "dSkinPictureBox1";
            this.picBsCheck.MouseEnter += new System.EventHandler(this.OneBFuctionItemT3_MouseEnter);
            this.picBsCheck.MouseLeave += new System.EventHandler(this.OneBFuctionItemT3_MouseLeave);
            // 
            // lbIntroduction
            // 
            this.lbIntroduction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbIntroduction.AutoEllipsis = true;
            this.lbIntroduction.AutoSize = false;
            this.lbIntroduction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbIntroduction.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbIntroduction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(81)))), ((int)(((byte)(123)))));
            this.lbIntroduction.Location = new System.Drawing.Point(30, 72);
            this.lbIntroduction.Margin = new System.Windows.Forms.Padding(0);
            this.lbIntroduction.Name = "lbIntroduction";
            this.lbIntroduction.Size = new System.Drawing.Size(324, 100);
            this.lbIntroduction.TabIndex = 10;
            this.lbIntroduction.MouseEnter += new System.EventHandler(this.OneBFuctionItemT3_MouseEnter);
            this.lbIntroduction.MouseLeave += new System.EventHandler(this.OneBFuctionItemT3_MouseLeave);
            // 
            // picFunIcon
            // 
            this.picFunIcon.BackgroundImage = ResourceHelper.GetThemeResource("point_OneBFuctionItemT3_udNKq7zRAA0UhbXSXfWgfw==", "AssemblyResource");
            this.picFunIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picFunIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunIcon.Image = null;
            this.picFunIcon.Images = new System.Drawing.Image[] {
        null};
            this.picFunIcon.Location = new System.Drawing.Point(30, 30);
            this.picFunIcon.Name = "picFunIcon";
            this.picFunIcon.Size = new System.Drawing.Size(26, 26);
            this.picFunIcon.TabIndex = 2;
            this.picFunIcon.Text = "dSkinPictureBox1";
            this.picFunIcon.MouseEnter += new System.EventHandler(this.OneBFuctionItemT3_MouseEnter);
            this.picFunIcon.MouseLeave += new System.EventHandler(this.OneBFuctionItemT3_MouseLeave);
            // 
            // lblFunName
            // 
            this.lblFunName.AutoEllipsis = true;
            this.lblFunName.AutoSize = false;
            this.lblFunName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFunName.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblFunName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.lblFunName.Location = new System.Drawing.Point(68, 30);
            this.lblFunName.Name = "lblFunName";
            this.lblFunName.Size = new System.Drawing.Size(176, 30);
            this.lblFunName.TabIndex = 0;
            this.lblFunName.Text = "办件名称";
            this.lblFunName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFunName.MouseEnter += new System.EventHandler(this.OneBFuctionItemT3_MouseEnter);
            this.lblFunName.MouseLeave += new System.EventHandler(this.OneBFuctionItemT3_MouseLeave);
            // 
            // OneBFuctionItemT3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = ResourceHelper.GetThemeResource("point_OneBFuctionItemT3_kNc+ZjYvq5skFOhtjz4biA==", "AssemblyResource");
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlContent);
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.DuiBackgroundRender.Radius = 10;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OneBFuctionItemT3";
            this.Size = new System.Drawing.Size(380, 248);
            this.Load += new System.EventHandler(this.OneBFuctionItemT3_Load);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        #region Controls

        private System.ComponentModel.IContainer components;

        public DSkinPanel pnlContent;

        public DSkinLabel lblFunName;

        public DSkinPictureBox picFunIcon;

        public DSkinLabel lbIntroduction;

        public DSkinPictureBox picBsCheck;

        #endregion Controls
        #endregion Methods
    }
}
