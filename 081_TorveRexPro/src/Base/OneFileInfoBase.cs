/*
 * Skinned card showing one file's name, size, path and last open time. Each property setter writes
 * the label text and the same text as that label's tooltip, so ellipsized text can still be read
 * in full. Pointer enter and leave on the card or any child swap the border and name colours using
 * the theme config, and SetControlLocation, a layout hook, runs after construction and on every
 * resize.
 */
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Base
{
    public class OneFileInfoBase : DSkinUserControl
    {
        private IContainer components;
        public DSkinToolTip dSkinToolTip1;
        public DSkinLabel lblFileName;
        public DSkinLabel lblFileSize;
        public DSkinLabel lblLastOpenTime;
        public DSkinPictureBox picIcon;
        public DSkinLabel lblFilePath;

        /// <summary>
        /// The getters read back the label text, so the labels are the only storage for these
        /// values.
        /// </summary>
        public string FileName
        {
            get { return this.lblFileName.Text; }
            set
            {
                this.lblFileName.Text = value;
                this.dSkinToolTip1.SetToolTip(this.lblFileName, value);
            }
        }

        public string FileSize
        {
            get { return this.lblFileSize.Text; }
            set
            {
                this.lblFileSize.Text = value;
                this.dSkinToolTip1.SetToolTip(this.lblFileSize, value);
            }
        }
        public string FilePath
        {
            get { return this.lblFilePath.Text; }
            set
            {
                this.lblFilePath.Text = value;
                this.dSkinToolTip1.SetToolTip(this.lblFilePath, value);
            }
        }
        public string LastOpenTime
        {
            get { return this.lblLastOpenTime.Text; }
            set
            {
                this.lblLastOpenTime.Text = value;
                this.dSkinToolTip1.SetToolTip(this.lblLastOpenTime, value);
            }
        }

        /// <summary>
        /// SetControlLocation must follow InitializeComponent because the hook positions labels
        /// that only exist after it.
        /// </summary>
        public OneFileInfoBase()
        {
            InitializeComponent();
            SetControlLocation();
        }

        /// <summary>
        /// The theme icon is loaded only at runtime, since the designer has no theme instance.
        /// </summary>
        private void OneFileInfoBase_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            this.picIcon.BackgroundImage = ResourceHelper.GetThemeResource("其他工程.png", BasicDB.Instance.ThemeType);
        }

        /// <summary>
        /// Applies hover colours from the theme config; the name colour passes a blue default as a
        /// second argument.
        /// </summary>
        public virtual void OneFileInfoBase_MouseEnter(object sender, EventArgs e)
        {
            this.DuiBackgroundRender.BorderColor = ComFunction.GetThemeConfigColor(TBContext.Instance.ThemeConfig.OneFileInfo.HoverBorderColor);
            this.lblFileName.ForeColor = ComFunction.GetThemeConfigColor(TBContext.Instance.ThemeConfig.OneFileInfo.HoverForeColor, Color.FromArgb(13, 126, 229));
        }

        /// <summary>
        /// Restores the normal colours; the name's default matches the colour InitializeComponent
        /// gives lblFileName.
        /// </summary>
        public virtual void OneFileInfoBase_MouseLeave(object sender, EventArgs e)
        {
            this.DuiBackgroundRender.BorderColor = ComFunction.GetThemeConfigColor(TBContext.Instance.ThemeConfig.OneFileInfo.NormalBorderColor);
            this.lblFileName.ForeColor = ComFunction.GetThemeConfigColor(TBContext.Instance.ThemeConfig.OneFileInfo.NormalForeColor, Color.FromArgb(34, 34, 34));
        }
        private void OneFileInfoBase_SizeChanged(object sender, EventArgs e)
        {
            SetControlLocation();
        }

        public virtual void SetControlLocation()
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every child label and the icon share the card's enter/leave handlers, so pointing at any
        /// part of the card applies the hover colours.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.dSkinToolTip1 = new DSkinToolTip(this.components);
            this.lblFileName = new DSkinLabel();
            this.lblFileSize = new DSkinLabel();
            this.lblLastOpenTime = new DSkinLabel();
            this.picIcon = new DSkinPictureBox();
            this.lblFilePath = new DSkinLabel();
            this.SuspendLayout();
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.AutoSize = false;
            this.lblFileName.Cursor = Cursors.Hand;
            this.lblFileName.Font = new Font("FontFamily", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFileName.ForeColor = Color.FromArgb(34, 34, 34);
            this.lblFileName.Location = new Point(50, 9);
            this.lblFileName.Margin = new Padding(0);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new Size(335, 20);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "FileName";
            this.lblFileName.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFileName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblFileName.MouseEnter += new EventHandler(this.OneFileInfoBase_MouseEnter);
            this.lblFileName.MouseLeave += new EventHandler(this.OneFileInfoBase_MouseLeave);
            // 
            // lblFileSize
            // 
            this.lblFileSize.AutoEllipsis = true;
            this.lblFileSize.AutoSize = false;
            this.lblFileSize.Cursor = Cursors.Hand;
            this.lblFileSize.Font = new Font("FontFamily", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFileSize.ForeColor = Color.FromArgb(136, 136, 136);
            this.lblFileSize.Location = new Point(50, 32);
            this.lblFileSize.Margin = new Padding(0);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new Size(89, 20);
            this.lblFileSize.TabIndex = 7;
            this.lblFileSize.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFileSize.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblFileSize.MouseEnter += new EventHandler(this.OneFileInfoBase_MouseEnter);
            this.lblFileSize.MouseLeave += new EventHandler(this.OneFileInfoBase_MouseLeave);
            // 
            // lblLastOpenTime
            // 
            this.lblLastOpenTime.AutoEllipsis = true;
            this.lblLastOpenTime.AutoSize = false;
            this.lblLastOpenTime.Cursor = Cursors.Hand;
            this.lblLastOpenTime.Font = new Font("FontFamily", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblLastOpenTime.ForeColor = Color.FromArgb(136, 136, 136);
            this.lblLastOpenTime.Location = new Point(173, 32);
            this.lblLastOpenTime.Margin = new Padding(0);
            this.lblLastOpenTime.Name = "lblLastOpenTime";
            this.lblLastOpenTime.Size = new Size(212, 20);
            this.lblLastOpenTime.TabIndex = 8;
            this.lblLastOpenTime.TextAlign = ContentAlignment.MiddleRight;
            this.lblLastOpenTime.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblLastOpenTime.MouseEnter += new EventHandler(this.OneFileInfoBase_MouseEnter);
            this.lblLastOpenTime.MouseLeave += new EventHandler(this.OneFileInfoBase_MouseLeave);
            // 
            // picIcon
            // 
            this.picIcon.BackgroundImageLayout = ImageLayout.Center;
            this.picIcon.Cursor = Cursors.Hand;
            this.picIcon.Image = null;
            this.picIcon.Images = null;
            this.picIcon.Location = new Point(16, 9);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(24, 24);
            this.picIcon.TabIndex = 9;
            this.picIcon.MouseEnter += new EventHandler(this.OneFileInfoBase_MouseEnter);
            this.picIcon.MouseLeave += new EventHandler(this.OneFileInfoBase_MouseLeave);
            // 
            // lblFilePath
            // 
            this.lblFilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblFilePath.AutoEllipsis = true;
            this.lblFilePath.AutoSize = false;
            this.lblFilePath.Cursor = Cursors.Hand;
            this.lblFilePath.Font = new Font("FontFamily", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFilePath.ForeColor = Color.FromArgb(136, 136, 136);
            this.lblFilePath.Location = new Point(50, 55);
            this.lblFilePath.Margin = new Padding(0);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new Size(335, 20);
            this.lblFilePath.TabIndex = 10;
            this.lblFilePath.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFilePath.TextInnerPadding = new Padding(0, 3, 0, 3);
            this.lblFilePath.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblFilePath.MouseEnter += new EventHandler(this.OneFileInfoBase_MouseEnter);
            this.lblFilePath.MouseLeave += new EventHandler(this.OneFileInfoBase_MouseLeave);
            // 
            // OneFileInfoBase
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(236, 246, 252);
            this.Borders.AllWidth = 0;
            this.Borders.BottomWidth = 0;
            this.Borders.LeftWidth = 0;
            this.Borders.RightWidth = 0;
            this.Borders.TopWidth = 0;
            this.Controls.Add(this.lblFilePath);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblLastOpenTime);
            this.Controls.Add(this.lblFileSize);
            this.Controls.Add(this.lblFileName);
            this.Cursor = Cursors.Hand;
            this.DuiBackgroundRender.BorderColor = Color.Empty;
            this.DuiBackgroundRender.Radius = 8;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Margin = new Padding(0);
            this.Name = "OneFileInfoBase";
            this.Size = new Size(400, 82);
            this.Load += new EventHandler(this.OneFileInfoBase_Load);
            this.SizeChanged += new EventHandler(this.OneFileInfoBase_SizeChanged);
            this.MouseEnter += new EventHandler(this.OneFileInfoBase_MouseEnter);
            this.MouseLeave += new EventHandler(this.OneFileInfoBase_MouseLeave);
            this.ResumeLayout(false);
        }
    }
}
